/*
 * Turns food requests into repository calls and maps the results into FoodDTO objects for callers.
 * AddFood builds its result from the request plus the id the repository returns. GetAvailableFood
 * logs the call, then copies every stored Food into a new list of DTOs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLayer.Interfaces;
using DatabaseEntities.Entities;
using Microsoft.Extensions.Logging;
using ModelsAndDTOs.DTOs;
using ModelsAndDTOs.Models;
using Repositories.Interfaces;

namespace BusinessLayer.Implementations
{
    public partial class FoodService : IFoodService
    {
        private readonly ILogger<FoodService> logger;
        private readonly IFoodRepository foodRepository;

        public FoodService(ILogger<FoodService> logger, IFoodRepository foodRepository)
        {
            this.logger = logger;
            this.foodRepository = foodRepository;
        }

        public async Task<FoodDTO> AddFood(CreateFoodRequestModel createFoodRequestModel)
        {
            // The returned id is the only value taken from storage; name and price are echoed from
            // the request rather than read back.
            int foodId = await foodRepository.CreateNewFood(
                createFoodRequestModel.Name,
                createFoodRequestModel.Price);

            return new FoodDTO
            {
                Id = foodId,
                Name = createFoodRequestModel.Name,
                Price = createFoodRequestModel.Price
            };
        }

        public async Task<List<FoodDTO>> GetAvailableFood()
        {
            logger.LogInformation("Get all food was called!");

            IEnumerable<Food> food = await foodRepository.GetAllFood();

            // An empty repository result gives an empty list, and ToList runs the projection once
            // so callers get a concrete list.
            return food.Select(food =>
            {
                return new FoodDTO
                {
                    Id = food.Id,
                    Name = food.Name,
                    Price = food.Price
                };
            }).ToList();
        }
    }
}
